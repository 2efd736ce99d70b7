using System;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// A rule of an element: the device parameter watched, the condition its value is checked by, how severe an event
    /// is, when the rule runs and what is done when it fires.
    /// </summary>
    public class RuleSetting
    {
        public Guid ID { get; set; }

        /// <summary>The watched parameter's name (or alias).</summary>
        public string Parameter { get; set; }

        public SwitchCondition Condition { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        /// <summary>Index into the module's behaviours (colour, sound, ...).</summary>
        public int Severity { get; set; }

        public RuleExecuteType ExecType { get; set; }

        /// <summary>Shortest event counted, in seconds.</summary>
        public int MinDuration { get; set; }

        /// <summary>What is done when the rule fires (journal, pop-up, sound, mail, messages, file, ...).</summary>
        public RuleAction Action { get; set; }

        /// <summary>The rule is checked by this program (not only by the server).</summary>
        public bool IsDesktop { get; set; }

        /// <summary>The rule is kept but not checked until something (a linked rule) turns it on.</summary>
        public bool Disabled { get; set; }

        public RuleSettingSchedule Schedule { get; set; }

        public RuleSettingValidatorParam ValidatorParam { get; set; }

        public RuleSettingValidatorSpeed ValidatorSpeed { get; set; }

        /// <summary>Tells whether a value is in the condition (the value, the previous value, the parameters).</summary>
        [MsgPack.Serialization.MessagePackIgnore]
        public RuleSettingComparers.ComparerDelegate comparerIn;

        /// <summary>Tells whether a value is out of the condition.</summary>
        [MsgPack.Serialization.MessagePackIgnore]
        public RuleSettingComparers.ComparerDelegate comparerOut;

        /// <summary>
        /// Whether the rule's schedule (when on) keeps it from running now: the day's hours (Monday first; in the simple
        /// mode the first day's hours for every day) do not hold the current local hour.
        /// </summary>
        public bool IsScheduleRestricted()
        {
            if (Schedule == null || !Schedule.Enabled || Schedule.Items == null || Schedule.Items.Length == 0)
                return false;
            var now = DateTime.Now;
            int day = ((int)now.DayOfWeek + 6) % 7;
            var item = Schedule.Mode == RuleSettingScheduleMode.Simple || day >= Schedule.Items.Length ? Schedule.Items[0] : Schedule.Items[day];
            return !(item.Enabled && (item.Flags & (1 << now.Hour)) != 0);
        }

        public override string ToString()
        {
            return $"{Parameter} {Condition} {Value1}";
        }
    }
}
