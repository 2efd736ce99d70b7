namespace RennoNo.UI.Module
{
    public partial class FileSizeLogMessageTranslator
    {
        /// <summary>The log's text when compressing a stored file fails: the error code follows it.</summary>
        public static string fileCompressionError = "Произошла ошибка во время сжатия файла. Код ошибки: ";

        /// <summary>The log's text when compressing a stored file throws: the exception's message follows it.</summary>
        public static string fileCompressionException = "Произошла ошибка во время сжатия файла: ";
    }
}
