/// <summary>
/// The module's hidden strings (StringResources.GetString(n)). Nothing is decoded: each string is its number, as text.
/// </summary>
internal static class StringResources
{
    internal static string GetString(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
