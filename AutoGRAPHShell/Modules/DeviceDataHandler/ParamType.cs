namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Where a designer parameter's value comes from.</summary>
    public enum ParamType
    {
        /// <summary>Entered by hand.</summary>
        Manual,
        /// <summary>Computed by an expression.</summary>
        Expression,
        /// <summary>A parameter of the device (base parameter).</summary>
        BaseParam,
        /// <summary>A parameter the device sends as it goes.</summary>
        DeviceDynamicParam,
        /// <summary>A field of the record.</summary>
        Field,
        /// <summary>A value that is obtained (read) rather than computed.</summary>
        Obtainable,
        /// <summary>A value of the current operation.</summary>
        Operational,
        /// <summary>A device's parameter a level is filtered by (kept by its field).</summary>
        filtration = BaseParam,
        /// <summary>An expression a level is filtered by (kept by its guid).</summary>
        filtrationTuning = Expression
    }
}
