/// <summary>
/// Hidden-string helper the stages control reads some of its texts through (an encoded key). The texts are not decoded
/// here: each call returns a visible placeholder, the key as given, and nothing else.
/// </summary>
internal static class tlog
{
    internal static string fc1(string key)
    {
        return key;
    }
}
