using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TimeSpanSelector
{
    /// <summary>
    /// View settings of the time span selector: the chosen kind of period and, for a custom
    /// period, its dates.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public TimeSpanMode mode = TimeSpanMode.Today;

        public DateTime startDateTime;

        public DateTime endDateTime;

        public string[] Descriptions => null;
    }
}
