/*
 * Schedule entries serialized with MsgPack: a day-level item holding an enabled switch and flags,
 * and a custom item giving a time window with flags.
 */
using MsgPack.Serialization;
using System;

namespace AutoGRAPHMonitor
{
    public class RuleSettingScheduleItem
    {

        /// <summary>
        /// Marked obsolete with the error flag set, so any direct call fails to compile, while the
        /// serializer can still reach it through reflection.
        /// </summary>
        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public RuleSettingScheduleItem() { }

        public RuleSettingScheduleItem(bool enabled, int flags)
        {
            Enabled = enabled;
            Flags = flags;
        }

        string _day;
        /// <summary>
        /// Excluded from MsgPack, so Day does not survive a round trip and is null after
        /// deserialization unless set.
        /// </summary>
        [MessagePackIgnore]
        public string Day
        {
            get => _day;
            set => _day = value;
        }

        bool _enabled;
        public bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        int _flags;
        public int Flags
        {
            get => _flags;
            set => _flags = value;
        }

    }

    public class RuleSettingScheduleCustomItem
    {

        /// <summary>
        /// Same compile-time block as the other item's parameterless constructor.
        /// </summary>
        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public RuleSettingScheduleCustomItem() { }

        public RuleSettingScheduleCustomItem(TimeSpan from, TimeSpan to, int flags)
        {
            From = from;
            To = to;
            Flags = flags;
        }

        TimeSpan _from;
        public TimeSpan From
        {
            get => _from;
            set => _from = value;
        }

        TimeSpan _to;
        public TimeSpan To
        {
            get => _to;
            set => _to = value;
        }
        
        int _flags;
        public int Flags
        {
            get => _flags;
            set => _flags = value;
        }

    }
}
