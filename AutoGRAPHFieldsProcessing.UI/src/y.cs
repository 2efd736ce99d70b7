using System.Globalization;

/// <summary>
/// Hidden-string helper: the module's UI reads its own texts through this class by number. The texts
/// are not decoded here; each call returns a visible placeholder, the number as text, and nothing else.
/// </summary>
internal static class y
{
    internal static string pq(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
