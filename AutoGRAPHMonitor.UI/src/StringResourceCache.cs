/// <summary>
/// The module's hidden strings. None is decoded here: each is shown as its number.
/// </summary>
internal static class StringResourceCache
{
    public static string LookupString(int id)
    {
        return id.ToString();
    }

    public static string Lookup(int id)
    {
        return id.ToString();
    }
}
