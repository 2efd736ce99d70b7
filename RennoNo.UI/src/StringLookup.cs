// Stand-in for the obfuscator's hidden-string helper: it decodes nothing and returns a visible
// placeholder, the number as text.
internal static class StringLookup
{
    internal static string cud(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    internal static string Get(int id)
    {
        return cud(id);
    }

    internal static string GetString(int id)
    {
        return cud(id);
    }
}
