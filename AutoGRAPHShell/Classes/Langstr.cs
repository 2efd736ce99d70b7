using System.Globalization;

namespace AutoGRAPHShell
{
    /// <summary>
    /// Hidden-string table: the first commit reads some captions as Langstr[n]. The texts are not
    /// decoded here; each lookup returns a visible placeholder, the number as text, and nothing else.
    /// (C# has no static indexer, so the callers read it through Get(n).)
    /// </summary>
    internal static class Langstr
    {
        internal static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
