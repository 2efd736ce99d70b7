using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.ModulesAPI
{
    /// <summary>
    /// File name endings of the items a scheme is stored in: the scheme file, and the element files of
    /// each element section (kept as &lt;guid&gt;.agd, as the scheme's file names are made).
    /// </summary>
    public static class Strings
    {
        public const string SchemeExtension = SchemeFileNameGenerator.SchemeFileSuffix;

        public const string GraphsExtension = SchemeFileNameGenerator.ElementFileSuffix;

        public const string MassivesExtension = SchemeFileNameGenerator.ElementFileSuffix;

        public const string DataExtension = SchemeFileNameGenerator.ElementFileSuffix;

        public const string FilesExtension = SchemeFileNameGenerator.ElementFileSuffix;
    }
}
