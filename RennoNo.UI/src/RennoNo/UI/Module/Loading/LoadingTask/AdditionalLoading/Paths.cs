namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading
{
    /// <summary>
    /// Where a device keeps its own logs among the files the server holds for it: the log folder, the prefix of the
    /// native logs in it and their ending.
    /// </summary>
    internal static class Paths
    {
        public const string LogPath = "log";

        public const string NativeLogPath = @"log\";

        public const string TSTPath = ".tst";
    }
}
