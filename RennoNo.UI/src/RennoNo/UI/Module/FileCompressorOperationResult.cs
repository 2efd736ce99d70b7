namespace RennoNo.UI.Module
{
    /// <summary>
    /// What a file compressor returns: 0 when the file was compressed, otherwise the system's error code.
    /// </summary>
    internal static class FileCompressorOperationResult
    {
        public const int Success = 0;
    }
}
