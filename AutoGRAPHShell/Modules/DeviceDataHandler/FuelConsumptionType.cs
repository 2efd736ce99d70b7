namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How the fuel consumption is worked out.</summary>
    public enum FuelConsumptionType
    {
        ByTanks,
        ByConsumption,
        ByConsumptionSensor,
        ByFuelTankVolume,
        ByDistanceAndMotohours,
        ByMotohours,
        ByMovingTime
    }
}
