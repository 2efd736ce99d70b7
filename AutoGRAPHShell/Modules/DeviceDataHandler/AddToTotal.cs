using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Which totals a parameter is added to: bit N stands for the Nth total of the device's total
    /// list (the rows of the totals grid); None adds it to no total.
    /// </summary>
    [Flags]
    public enum AddToTotal
    {
        None = 0
    }
}
