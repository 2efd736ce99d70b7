namespace RennoNo.UI.Module.Loading
{
    public partial class LocalFileProvider
    {
        /// <summary>The day in a file's name (the stem is the 7-digit device number, '-' and this: 14 characters).</summary>
        private const string DateTimeFormat = "yyMMdd";

        /// <summary>The extension after the stem (the third argument).</summary>
        private const string FileExtensionFormat = "{2}";
    }
}
