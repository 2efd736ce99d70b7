/*
 * Offers an autocomplete snippet whose visibility depends on a case-insensitive regex match of its
 * Text against a decoded prefix pattern followed by the typed fragment. The fragment is escaped
 * first, so its characters match literally. The replacement text gains a decoded suffix.
 */
using System.Text.RegularExpressions;
using FastColoredTextBoxNS;


namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public sealed class DeclarationSnippet : SnippetAutocompleteItem
    {
        public DeclarationSnippet(string snippet) : base(snippet)
        {
        }

        public override CompareResult Compare(string fragmentText)
        {
            string pattern = Regex.Escape(fragmentText);
            if (Regex.IsMatch(Text, global::StringDecoder.DecodeString("", 57372) + pattern, RegexOptions.IgnoreCase))
            {
                return CompareResult.Visible;
            }
            return CompareResult.Hidden;
        }

        public override string GetTextForReplace()
        {
            return base.GetTextForReplace() + global::StringDecoder.DecodeString("", 59893);
        }
    }
}
