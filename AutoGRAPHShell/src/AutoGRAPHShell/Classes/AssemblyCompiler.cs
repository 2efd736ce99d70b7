namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Settings of the compiler of scheme scripts: the extra assembly files scripts may reference, as Main
    /// reads them from the configuration (a list split at the separators below).
    /// </summary>
    public static class AssemblyCompiler
    {
        public static readonly char[] AdditionalAssemblesSplitters = { ';', ',', '|' };

        public static string[] AdditionalAssemblyFilesNames = new string[0];
    }
}
