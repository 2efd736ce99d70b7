namespace AutoGRAPHShell
{
    /// <summary>
    /// What happened while a scheme was opened: the scheme had to be rebuilt from the old format, a module
    /// panel was added that the stored desktop did not know, or the opening was given up.
    /// </summary>
    public class SchemeLoadingResult
    {
        public bool Recompiling { get; set; }

        public bool AnyPanelAdded { get; set; }

        public bool OpeningAborted { get; set; }

        /// <summary>What happened in either of two steps of the opening.</summary>
        public static SchemeLoadingResult operator |(SchemeLoadingResult first, SchemeLoadingResult second)
        {
            return new SchemeLoadingResult
            {
                Recompiling = (first?.Recompiling ?? false) || (second?.Recompiling ?? false),
                AnyPanelAdded = (first?.AnyPanelAdded ?? false) || (second?.AnyPanelAdded ?? false),
                OpeningAborted = (first?.OpeningAborted ?? false) || (second?.OpeningAborted ?? false)
            };
        }
    }
}
