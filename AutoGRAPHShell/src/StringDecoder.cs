using System.Globalization;

/// <summary>
/// Hidden-string helper: the first commit reads its own texts through this class by number. The texts are
/// not decoded here; each call returns a visible placeholder, the number as text, and nothing else.
/// 030's StringResolver is the same helper under another name and forwards here.
/// </summary>
internal static class StringDecoder
{
    internal static string DecodeString(string key, int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    internal static string ResolveString(string key, int id)
    {
        return DecodeString(key, id);
    }
}
