namespace AutoGRAPHMonitor
{
    /// <summary>
    /// The module's hidden strings. None is decoded here: each is shown as its number.
    /// </summary>
    internal static class StringCatalog
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
