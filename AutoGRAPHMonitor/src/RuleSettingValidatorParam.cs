namespace AutoGRAPHMonitor
{
    /// <summary>
    /// A rule's gate on another parameter: the rule counts a record only where that parameter's value meets Value.
    /// </summary>
    public class RuleSettingValidatorParam
    {
        public bool Enabled { get; set; }

        /// <summary>The gating parameter's name (or alias).</summary>
        public string Parameter { get; set; }

        public object Value { get; set; }

        [MsgPack.Serialization.MessagePackIgnore]
        public ValidatorComparers.ComparerDelegate comparer;
    }
}
