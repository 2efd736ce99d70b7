namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The part of the designer's common group an expression of that group stands for.</summary>
    public enum CommonChildType
    {
        None,
        Speed,
        AreaCalculation,
        WorkingTimeControl,
        Tachograph,
        TableParams,
        FinalParams,
        DrivingQuality,
        TechControl,
        SignalQuality,
        Drive
    }
}
