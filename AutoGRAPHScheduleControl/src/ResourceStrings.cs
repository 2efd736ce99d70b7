/*
 * ResourceStrings maps integer keys to strings. GetResourceString only formats the key as
 * invariant text and never touches StringTable. StringTable's static constructor wires in
 * DecryptString as its decoder and then builds its single Instance. That instance reads a
 * transformed manifest resource into a dictionary that Lookup reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

#pragma warning disable IDE1006 // Naming Styles

internal sealed class ResourceStrings
{
    delegate string StringDecoder(int key);

    /// <summary>
    /// Hidden-string helper: returns a visible placeholder, the key as text; the table is not decoded.
    /// </summary>
    public static string GetResourceString(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string DecryptString(int key)
    {
        char[] chars = "ÊïÍä".ToCharArray();
        for (var i = chars.Length; --i >= 0;)
        {
            chars[i] = (char)(chars[i] ^ 139 ^ key);
        }

        return new string(chars);
    }

    sealed class StringTable
    {
        static readonly StringDecoder decoder;
        public static readonly StringTable Instance;
        Dictionary<int, string> strings;

        static StringTable()
        {
            // The decoder must be set before Instance is built, because the constructor calls it.
            decoder = new StringDecoder(ResourceStrings.DecryptString);
            Instance = new StringTable();
        }

        StringTable()
        {
            var typeInfo = typeof(StringTable).GetTypeInfo();
            MemoryStream stream = StreamTransform.GXStream(typeInfo.Assembly.GetManifestResourceStream(decoder.Invoke(11075584)));
            strings = new Dictionary<int, string>();
            var reader = new BinaryReader(stream);
            long length = stream.Length;
            while (stream.Position < length)
            {
                // Each key comes from the offset where the string starts. For example, offset 0
                // gives (0 + 22) ^ 36286 = 36264. Offsets only grow, so keys never repeat.
                strings.Add(((int)stream.Position + 22) ^ 36286, reader.ReadString());
            }
        }

        public string Lookup(int key)
        {
            return strings[key];
        }
    }
}
