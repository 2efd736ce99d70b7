namespace AGInterfaces
{
    /// <summary>
    /// Hidden-string helper: some captions are read by a localization key. The texts are not looked up
    /// here; each call returns a visible placeholder, the key itself, and nothing else.
    /// </summary>
    public static class RegionLocalization
    {
        public static string GetFromLocal(string key)
        {
            return key;
        }
    }
}
