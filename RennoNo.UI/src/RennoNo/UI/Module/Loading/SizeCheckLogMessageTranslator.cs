namespace RennoNo.UI.Module.Loading
{
    /// <summary>
    /// The text of a failed file size check: {0} the file, {1} the size expected, {2} the size received.
    /// </summary>
    public static class SizeCheckLogMessageTranslator
    {
        public static string unknownSize = "Размер файла {0} не совпадает с ожидаемым: ожидалось {1}, получено {2}";
    }
}
