namespace SelriMex
{
    /// <summary>
    /// The module's hidden-string table (StringTable.LookupString(n)). The strings are not decoded: each is a visible
    /// placeholder, the number as text.
    /// </summary>
    public static class StringTable
    {
        public static string LookupString(int key)
        {
            return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
