/// <summary>
/// 030's name for the hidden-string helper StringDecoder (one helper under two names): placeholders only.
/// </summary>
internal static class StringResolver
{
    internal static string Decode(string key, int id)
    {
        return StringDecoder.DecodeString(key, id);
    }

    internal static string DecodeString(string key, int id)
    {
        return StringDecoder.DecodeString(key, id);
    }
}
