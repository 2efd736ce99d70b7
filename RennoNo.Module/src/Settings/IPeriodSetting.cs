using System;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// A schedule of periodic runs (daily, weekly, monthly).
    /// </summary>
    public interface IPeriodSetting
    {
        /// <summary>
        /// The next run after the previous one; DateTime.MaxValue when nothing is scheduled.
        /// </summary>
        DateTime CalcNextRunDateTime(DateTime prev);
    }
}
