using MsgPack.Serialization;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// The action's values that its editor (ActionEditorControl) binds and the class lacked: the subject typed there is
    /// the subject template the prepared message reads; the others are kept with the rule as they are set.
    /// </summary>
    public partial class RuleAction
    {
        [MessagePackIgnore]
        public string Subject
        {
            get => SubjectTemplate;
            set => SubjectTemplate = value;
        }

        public string Template { get; set; }

        public string CommandForViber { get; set; }

        public string CommandForViberBot { get; set; }

        public bool Enabled { get; set; }

        public bool IgnoreForPeriod { get; set; }

        public int EnableTimeout { get; set; }

        public int IgnoreMode { get; set; }

        public int IgnorePeriodType { get; set; }
    }
}
