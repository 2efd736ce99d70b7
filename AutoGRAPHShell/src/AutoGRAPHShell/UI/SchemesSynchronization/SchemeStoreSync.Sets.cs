namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemeStoreSync
    {
        /// <summary>The scheme store is kept as the scheme's XML file.</summary>
        private const string FileExtension = SchemeFileNameGenerator.SchemeFileSuffix;
    }
}
