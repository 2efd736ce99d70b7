using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// The user's language, registered in the shell's container (Resolve&lt;ILocale&gt;).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ILocale
    {
        /// <summary>
        /// Two-letter code of the language the program is shown in.
        /// </summary>
        string Locale { get; }

        /// <summary>
        /// The dictionary of that language.
        /// </summary>
        ILocalizationStorage LocalizationStorage { get; }
    }
}
