namespace RennoNo.UI.Module.Loading
{
    /// <summary>Formats of the local file store's file names.</summary>
    internal static class FileNameFormats
    {
        /// <summary>The day in a loaded file's name after the device number and '-' (as the local file provider writes it).</summary>
        public const string ReceivingDateFormat = "yyMMdd";
    }
}
