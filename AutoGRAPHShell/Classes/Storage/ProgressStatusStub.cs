using AGInterfaces;

namespace AutoGRAPHShell.Classes.Storage
{
    /// <summary>Progress of work nobody watches: the values are only kept.</summary>
    public class ProgressStatusStub : IProgressStatus
    {
        public string OLEText { get; set; }

        public int Max { get; set; }

        public int Value { get; set; }

        public string OnlineText { get; set; }

        public int OnlinePosition { get; set; }

        public string Text { get; set; }

        public string OnlineHint { get; set; }

        public bool OnlineVisible { get; set; }
    }
}
