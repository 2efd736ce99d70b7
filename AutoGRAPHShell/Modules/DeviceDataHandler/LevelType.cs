namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How a level read from a sensor is taken: its flags, or its values interpolated.</summary>
    public enum LevelType
    {
        interpolation,
        flaging
    }
}
