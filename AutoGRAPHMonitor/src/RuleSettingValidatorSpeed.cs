namespace AutoGRAPHMonitor
{
    /// <summary>
    /// A rule's gate on speed: the rule counts a record only where the speed is From or more and below To.
    /// </summary>
    public class RuleSettingValidatorSpeed
    {
        public bool Enabled { get; set; }

        public double From { get; set; }

        public double To { get; set; }
    }
}
