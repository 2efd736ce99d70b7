/// <summary>
/// Looks up the part's hidden strings. The table is not rebuilt here: each string is a visible
/// placeholder, the key as text.
/// </summary>
internal static class ResourceStrings
{
    public static string GetString(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
