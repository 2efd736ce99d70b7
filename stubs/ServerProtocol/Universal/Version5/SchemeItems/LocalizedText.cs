// Plain stand-in for the maker's ServerProtocol: a text kept on the program's server in several
// languages, keyed by two-letter language code.
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class LocalizedText
    {
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public void set(string locale, string text)
        {
            _texts[locale ?? string.Empty] = text;
        }

        /// <summary>The text in locale; else the one without a language; else defaultValue.</summary>
        public string get(string defaultValue, string locale)
        {
            string text;
            if (locale != null && _texts.TryGetValue(locale, out text))
                return text;
            if (_texts.TryGetValue(string.Empty, out text))
                return text;
            return defaultValue;
        }
    }
}
