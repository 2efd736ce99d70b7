namespace AutoGRAPHShell
{
    /// <summary>Texts of the shell's log lines about schemes.</summary>
    public static class AGLangConst
    {
        public const string SHELL_LOADING_SCHEME = "Loading the scheme {0}";
    }
}
