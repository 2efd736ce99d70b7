/*
 * Looks up localized strings by integer ID in a table that is built once, on first use, from an
 * encrypted embedded resource.
 */
using System.Collections.Generic;

internal sealed class LocalizedStrings
{
    public static string GetString(int ID)
    {
        return StringTable.DICT.Get(ID);
    }

    private delegate string Decode(int key);

    public static string DecodeStr(int key)
    {
        char[] chars = "ýëáÄ".ToCharArray();
        for (int i = chars.Length - 1; i >= 0; i -= 1)
        {
            // XORs each character with 143 and with key, walking from the end of the array; DEC
            // passes key 0 to get the resource name.
            chars[i] = (char)(((int)chars[i]) ^ 143 ^ key);
        }
        return new string(chars);
    }

    /// <summary>
    /// класс для локализации
    /// </summary>
    private sealed class StringTable
    {
        /// <summary>
        /// Declared before DICT so that it is already set when DICT's initializer runs the
        /// constructor, because static initializers run in textual order.
        /// </summary>
        private static readonly Decode DEC = DecodeStr;
        public static readonly StringTable DICT = new StringTable();

        private Dictionary<int, string> d = null;

        private StringTable()
        {
            System.IO.MemoryStream stream = AesStreamDecryptor.DecryptToMemory(System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(StringTable)).Assembly.GetManifestResourceStream(DEC(0)));
            System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(stream);
            d = new Dictionary<int, string>();
            long len = stream.Length;

            int i;
            while (stream.Position < len)
            {
                i = (int)stream.Position;
                // Each ID comes from the string's byte offset. The first string, at position 0,
                // gets (0+41)^8533 = 8572. The offsets are distinct, so the keys never collide.
                d.Add((i + 41) ^ 8533, binaryReader.ReadString());
            }
        }

        public string Get(int ID)
        {
            // An unknown ID throws KeyNotFoundException.
            return d[ID];
        }
    }
}
