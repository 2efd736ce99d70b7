/*
 * Holds a rule's schedule settings as plain properties over private fields, with no logic of its
 * own.
 */
using System;

namespace AutoGRAPHMonitor
{
    public class RuleSettingSchedule
    {
        bool enabled;
        RuleSettingScheduleMode mode;
        RuleExecuteType execMode;
        RuleSettingScheduleItem[] items;
        RuleSettingScheduleCustomItem[] customItems;

        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public RuleSettingScheduleMode Mode
        {
            get => mode;
            set => mode = value;
        }

        public RuleExecuteType BlockMode
        {
            get => execMode;
            set => execMode = value;
        }

        public RuleSettingScheduleItem[] Items
        {
            get => items;
            set => items = value;
        }

        public RuleSettingScheduleCustomItem[] CustomItems
        {
            get => customItems;
            set => customItems = value;
        }

        /// <summary>
        /// Marked obsolete with error set, so any direct call fails to compile, while
        /// reflection-based deserializers can still invoke it.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public RuleSettingSchedule() { }

        /// <summary>
        /// Mode, BlockMode and CustomItems keep their default values here.
        /// </summary>
        public RuleSettingSchedule(bool enabled, params RuleSettingScheduleItem[] items)
        {
            Enabled = enabled;
            Items = items;
        }
    }
}
