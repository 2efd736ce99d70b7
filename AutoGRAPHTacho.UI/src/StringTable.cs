/// <summary>
/// The module's hidden-string table, as the panel's designer reads it (StringTable.Get(n)). The strings are not
/// decoded: each is a visible placeholder, the number as text.
/// </summary>
internal static class StringTable
{
    public static string Get(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
