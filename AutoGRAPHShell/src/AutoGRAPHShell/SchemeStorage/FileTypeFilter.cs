namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// The extensions of the files the shell keeps (030's DirectorySchemeStorage names the scheme file "*.agscheme").
    /// </summary>
    internal static class FileTypeFilter
    {
        /// <summary>Extension of a scheme file in the new storage format.</summary>
        public const string AGSchemeFilterExtension = ".agscheme";
    }
}
