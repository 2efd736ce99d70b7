/*
 * Each severity uses its own bit, so values combine with bitwise OR.
 */
using System;
namespace AutoGRAPHMonitor
{
    /// <summary>
    /// アラーム条件の重要度種別
    /// </summary>
    [Flags]
    public enum EventSeverity
    {
        Normal = 0b0000_0001,
        Warning = 0b0000_0010,
        Error = 0b0000_0100,
        /// <summary>
        /// Information and Greater share Normal's and Warning's bits, so they compare equal to
        /// them.
        /// </summary>
        Information = Normal,
        Greater = Warning,
    }
}
