namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>Marks a translatable text of the module with its id in the translation tables.</summary>
    internal static class TranslatableStringExtenders
    {
        /// <summary>The text itself (the translator replaces the field that holds it by the chosen language's).</summary>
        public static string IM(this string text, string id)
        {
            return text;
        }
    }
}
