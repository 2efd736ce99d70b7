using System;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>
    /// Long whole numbers kept in the shell's files as bytes: each long is eight bytes in the machine's
    /// order (BitConverter).
    /// </summary>
    public static class LongArrayExtenders
    {
        /// <summary>The longs held in bytes, eight bytes each; trailing bytes that make no whole long are left.</summary>
        public static long[] GetLongsFromBytes(this byte[] bytes)
        {
            var result = new long[bytes.Length / 8];
            for (var i = 0; i < result.Length; i++)
                result[i] = BitConverter.ToInt64(bytes, i * 8);
            return result;
        }

        public static byte[] GetBytesFromLongs(this long[] values)
        {
            var result = new byte[values.Length * 8];
            for (var i = 0; i < values.Length; i++)
                Buffer.BlockCopy(BitConverter.GetBytes(values[i]), 0, result, i * 8, 8);
            return result;
        }
    }
}
