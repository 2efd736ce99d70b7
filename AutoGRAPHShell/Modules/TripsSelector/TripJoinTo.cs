namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>Whose data a trip sharer's condition is checked on: the device's own or its vehicle's.</summary>
    public enum TripJoinTo
    {
        Device,
        Vehicle
    }
}
