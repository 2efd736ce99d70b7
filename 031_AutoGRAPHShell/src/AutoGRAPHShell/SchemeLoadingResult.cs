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
    }
}
