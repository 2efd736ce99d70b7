namespace AutoGRAPHShell
{
    /// <summary>Texts of the shell's log lines about errors of scheme opening.</summary>
    public static class SchemeLoadMessages
    {
        public const string UNABLE_LOAD_SCHEME = "Unable to load the scheme, the default scheme is opened";
    }
}
