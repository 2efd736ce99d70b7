using System;
using System.IO;

namespace AutoGRAPHShell.Extenders
{
    public static class StreamExtenders
    {
        /// <summary>
        /// The bytes of a gzip stream with the time it was written left out (the header's time field set
        /// to zero), so that the same content always gives the same bytes and hash.
        /// </summary>
        public static byte[] ToArrayWithoutTime(this MemoryStream stream)
        {
            var bytes = stream.ToArray();
            if (bytes.Length >= 8 && bytes[0] == 0x1F && bytes[1] == 0x8B)
                Array.Clear(bytes, 4, 4);
            return bytes;
        }
    }
}
