using System.Globalization;

/// <summary>
/// Hidden-string helper: the module reads its own texts through this class by number. The texts are
/// not decoded here; each call returns a visible placeholder, the number as text, and nothing else.
/// </summary>
internal static class StringResources
{
    internal static string Lookup(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
