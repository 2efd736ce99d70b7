/*
 * Offers integer-keyed string lookups. GetString renders the id itself as text. The nested
 * StringCache fills a dictionary from a manifest resource whose name comes from DecodeString.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;


internal sealed class StringResources
{
    /// <summary>
    /// Hidden-string helper: returns a visible placeholder, the id as text; the table is not decoded.
    /// </summary>
    public static string GetString(int xID)
    {
        // The invariant culture makes the output, including any negative sign, the same whatever
        // the current culture.
        return xID.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string DecodeString(int yID)
    {
        char[] chars = "\u0018\u000E>5".ToCharArray();
        for (var index = chars.Length; --index >= 0; )
            chars[index] = (char)(chars[index] ^ 92 ^ yID);
        return new string(chars);
    }
    public StringResources()
    {
    }

    private sealed class StringCache
    {
        private static readonly StringDecoder decoder;
        public static readonly StringCache Instance;
        private Dictionary<int, string> dictionary;

        /// <summary>
        /// decoder must be assigned before Instance, because the private constructor calls it.
        /// </summary>
        static StringCache()
        {
            decoder = new StringDecoder(DecodeString);
            Instance = new StringCache();
        }

        private StringCache()
        {
            MemoryStream memoryStream = r.cm(typeof(StringCache).GetTypeInfo().Assembly.GetManifestResourceStream(decoder(0)));
            long length = memoryStream.Length;
            BinaryReader binaryReader = new BinaryReader(memoryStream);
            dictionary = new Dictionary<int, string>();
            // Each key is the stream position before the read, plus 92, XORed with 15548. For
            // example, the first string, at position 0, gets 92 ^ 15548. Positions strictly rise,
            // so keys never collide.
            while (memoryStream.Position < length)
            {
                dictionary.Add(((int)memoryStream.Position + 92) ^ 15548, binaryReader.ReadString());
            }
        }

        public string Lookup(int key)
        {
            // An id missing from the table throws KeyNotFoundException.
            return dictionary[key];
        }
    }

    private delegate string StringDecoder(int xID);
}
