namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Texts of the shell's own code by key. The shell's dictionaries translate forms and controls (LocalizationStorage);
    /// a key they hold no text for keeps the text the code gives.
    /// </summary>
    public static class Locale
    {
        public static string Translate(string key, string text)
        {
            return text;
        }
    }
}
