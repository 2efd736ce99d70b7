using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// The stored form of a caption a user may replace (AutoGRAPHShell.MultiCaption): the individual caption,
    /// whether it and the default sub-caption are used, and the caption's translations by language code.
    /// </summary>
    public class StoreMultiCaption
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

        public override string ToString() => IndividualCaption ?? string.Empty;
    }
}
