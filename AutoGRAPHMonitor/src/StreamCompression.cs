using System.IO;
using System.IO.Compression;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// The compression of the module's packed streams (deflate).
    /// </summary>
    internal static class StreamCompression
    {
        /// <summary>Inflates source to its end into target.</summary>
        public static void Decompress(Stream source, Stream target)
        {
            using (var inflater = new DeflateStream(source, CompressionMode.Decompress, true))
                inflater.CopyTo(target);
        }
    }
}
