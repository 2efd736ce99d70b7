using System.IO;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    /// <summary>An object kept in a named alternate data stream of a file (see AlternateDataStreamProvider).</summary>
    public static class FileInfoStreamExtensions
    {
        public static T Get<T>(this FileInfo file, string streamName) where T : class
        {
            return new AlternateDataStreamProvider(NLog.LogManager.GetCurrentClassLogger()).Get<T>(file, streamName);
        }

        public static void Set<T>(this FileInfo file, string streamName, T value) where T : class
        {
            new AlternateDataStreamProvider(NLog.LogManager.GetCurrentClassLogger()).Set(file, streamName, value);
        }
    }
}
