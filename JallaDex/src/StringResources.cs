/// <summary>
/// Hidden-string helper of the part: returns a visible placeholder, the identifier as text; the stored texts are not decoded
/// </summary>
internal static class StringResources
{
    public static string jc(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
