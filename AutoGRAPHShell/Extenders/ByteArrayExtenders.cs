using System;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>
    /// Whole numbers kept in the shell's files as bytes: each int is four bytes in the machine's
    /// order (BitConverter).
    /// </summary>
    public static class ByteArrayExtenders
    {
        /// <summary>The ints held in bytes, four bytes each; trailing bytes that make no whole int are left.</summary>
        public static int[] GetIntsFromBytes(this byte[] bytes)
        {
            var ints = new int[bytes.Length / sizeof(int)];
            Buffer.BlockCopy(bytes, 0, ints, 0, ints.Length * sizeof(int));
            return ints;
        }

        /// <summary>The ints as bytes, four bytes each.</summary>
        public static byte[] GetBytesFromInts(this int[] ints)
        {
            var bytes = new byte[ints.Length * sizeof(int)];
            Buffer.BlockCopy(ints, 0, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
