using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter's own settings, base of each kind's settings (display, modifiable, accumulable,
    /// differential, specific, switch): the totals the parameter is added to, per trip and in the
    /// final (whole period) values, and the rows its first, last and difference values go in.
    /// </summary>
    [Serializable]
    public class TotalSettings
    {
        public AddToTotal addToTrip;

        public AddToTotal addToFinal;

        /// <summary>The row of the totals the first, last and difference values are written in.</summary>
        public AGInterfaces.ValueRow firstValRow;

        public AGInterfaces.ValueRow lastValRow;

        public AGInterfaces.ValueRow diffValRow;
    }
}
