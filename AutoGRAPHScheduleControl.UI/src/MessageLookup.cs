// Stand-in for the obfuscator's hidden-string helper: it decodes nothing and returns a visible
// placeholder, the number as text.
internal static class MessageLookup
{
    internal static string pa(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
