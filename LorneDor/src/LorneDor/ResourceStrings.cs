namespace LorneDor
{
    /// <summary>
    /// Hidden-string helper of the part: returns a visible placeholder, the identifier as text; the stored texts are
    /// not decoded.
    /// </summary>
    internal static class ResourceStrings
    {
        public static string GetString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
