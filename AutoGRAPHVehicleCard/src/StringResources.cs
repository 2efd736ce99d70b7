using System.Collections.Generic;
using System.IO;
using System.Reflection;

#region Strings

/// <summary>
/// Gives access to the texts stored in the module's resource
/// </summary>
internal sealed class StringResources
{
    /// <summary>
    /// Hidden-string helper: returns a visible placeholder, the identifier as text; the stored texts are not decoded
    /// </summary>
    public static string GetString(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Builds a text from its coded form
    /// </summary>
    public static string DecodeText(int key)
    {
        char[] chars = "\u0006\u0016+'".ToCharArray();
        int index = chars.Length;
        // Each char is XORed with 101 and the key, and each char is independent of the others.
        // Applying the decoder twice with the same key restores the input.
        while ((index = index - 1) >= 0)
        {
            chars[index] = (char)(chars[index] ^ 101 ^ key);
        }
        return new string(chars);
    }

    private sealed class ResourceCache
    {
        private static readonly StringDecoder _decoder;
        public static readonly ResourceCache Instance;
        private Dictionary<int, string> _entries;

        static ResourceCache()
        {
            // The decoder must be assigned before the instance is created, because the constructor
            // uses it to name the resource.
            _decoder = new StringDecoder(DecodeText);
            Instance = new ResourceCache();
        }

        private ResourceCache()
        {
            MemoryStream stream = r.cl(typeof(ResourceCache).GetTypeInfo().Assembly.GetManifestResourceStream(_decoder.Invoke(0)));
            _entries = new Dictionary<int, string>();
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            while (stream.Position < length)
            {
                // An entry's key is its start offset plus 28, XORed with 39255. For example,
                // offset 0 gives 28 ^ 39255 = 39243. Identifiers passed to GetString must follow
                // this rule, and a duplicate key throws.
                _entries.Add(((int)stream.Position + 28) ^ 39255, reader.ReadString());
            }
        }

        public string GetEntry(int id)
        {
            // An unknown identifier throws KeyNotFoundException instead of returning null.
            return _entries[id];
        }
    }

    private delegate string StringDecoder(int key);
}

#endregion
