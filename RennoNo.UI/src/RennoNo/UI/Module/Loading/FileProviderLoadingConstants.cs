namespace RennoNo.UI.Module.Loading
{
    /// <summary>Names the local file store lays device data out by.</summary>
    internal static class FileProviderLoadingConstants
    {
        /// <summary>The folder under a device's folder that the loader writes the files to be sorted into.</summary>
        public const string LastDirectoryName = Settings.SortedFolderSuffix;
    }
}
