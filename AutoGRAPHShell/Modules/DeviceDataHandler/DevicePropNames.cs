namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The starts of the names of the device's own properties kept among its parameters.</summary>
    public static class DevicePropNames
    {
        /// <summary>The driver's properties (the driver's id, name, ...), which are not values to watch.</summary>
        public const string Driver = "Driver";
    }
}
