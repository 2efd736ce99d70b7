using System.Globalization;

/// <summary>
/// Hidden-string helper: the first commit reads this part's own texts through this class by number. The texts are not
/// decoded here; each call returns a visible placeholder, the number as text, and nothing else.
/// </summary>
internal static class u
{
    internal static string kf(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
