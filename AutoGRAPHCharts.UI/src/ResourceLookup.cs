using System.Globalization;

/// <summary>
/// Hidden-string helper: the chart code reads its own texts through this class by number. The texts are not
/// decoded here; each call returns a visible placeholder, the number as text, and nothing else.
/// </summary>
internal static class ResourceLookup
{
    internal static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    internal static string xd(int id)
    {
        return GetString(id);
    }
}
