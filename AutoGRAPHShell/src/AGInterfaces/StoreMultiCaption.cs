using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// The stored form of a caption a user may replace (AutoGRAPHShell.MultiCaption): the individual caption,
    /// whether it and the default sub-caption are used, and the caption's translations by language code.
    /// </summary>
    public class StoreMultiCaption : IEqualityComparer<StoreMultiCaption>
    {
        public StoreMultiCaption()
        {
        }

        public StoreMultiCaption(StoreMultiCaption other)
        {
            if (other == null)
                return;
            UseIndividualCaption = other.UseIndividualCaption;
            IndividualCaption = other.IndividualCaption;
            UseDefaultSubCaption = other.UseDefaultSubCaption;
            TranslateTable = other.TranslateTable == null ? null : new SortedDictionary<string, string>(other.TranslateTable);
        }

        /// <summary>A caption of the user's own: the text given.</summary>
        public StoreMultiCaption(string caption)
        {
            UseIndividualCaption = caption != null;
            IndividualCaption = caption;
        }

        public StoreMultiCaption(AutoGRAPHShell.MultiCaption caption)
        {
            if (caption == null)
                return;
            UseIndividualCaption = caption.UseIndividualCaption;
            IndividualCaption = caption.IndividualCaption;
            UseDefaultSubCaption = caption.UseDefaultSubCaption;
            TranslateTable = caption.TranslateTable == null ? null : new SortedDictionary<string, string>(caption.TranslateTable);
        }

        public bool UseIndividualCaption { get; set; }

        public string IndividualCaption { get; set; }

        public bool UseDefaultSubCaption { get; set; }

        public SortedDictionary<string, string> TranslateTable { get; set; }

        /// <summary>The caption in the language given: its translation, else the individual caption, else the default text.</summary>
        public string Get(string defaultCaption, string language)
        {
            if (UseIndividualCaption)
            {
                if (language != null && TranslateTable != null && TranslateTable.TryGetValue(language, out string translated))
                    return translated;
                if (!string.IsNullOrEmpty(IndividualCaption))
                    return IndividualCaption;
            }
            return defaultCaption;
        }

        /// <summary>The same as Get (callers use both spellings).</summary>
        public string get(string defaultCaption, string language) => Get(defaultCaption, language);

        public override string ToString() => IndividualCaption ?? string.Empty;

        /// <summary>Whether two captions hold the same text: the same use of the individual caption, text and translations.</summary>
        public bool Equals(StoreMultiCaption x, StoreMultiCaption y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.UseIndividualCaption == y.UseIndividualCaption
                   && x.UseDefaultSubCaption == y.UseDefaultSubCaption
                   && x.IndividualCaption == y.IndividualCaption
                   && (x.TranslateTable ?? new SortedDictionary<string, string>()).SequenceEqual(y.TranslateTable ?? new SortedDictionary<string, string>());
        }

        /// <summary>Whether the other is a caption of the same text, whatever its translations (a caption read back from a file is another object).</summary>
        public override bool Equals(object obj) => obj is StoreMultiCaption other && UseIndividualCaption == other.UseIndividualCaption && IndividualCaption == other.IndividualCaption;

        public override int GetHashCode() => GetHashCode(this);

        public int GetHashCode(StoreMultiCaption obj)
        {
            return obj == null ? 0 : (obj.IndividualCaption ?? string.Empty).GetHashCode() ^ obj.UseIndividualCaption.GetHashCode();
        }
    }
}
