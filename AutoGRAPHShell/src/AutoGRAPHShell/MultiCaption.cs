using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A caption that a user may replace: the default text (and sub-caption) the program gives, an individual
    /// caption the user typed, and that caption's translations by two-letter language code.
    /// </summary>
    public class MultiCaption
    {
        private readonly string language;
        private readonly string defaultCaption;

        public MultiCaption()
        {
        }

        /// <summary>A default caption in the language given, with the user's own caption when there is one.</summary>
        public MultiCaption(string language, string defaultCaption, string individualCaption)
        {
            this.language = language;
            this.defaultCaption = defaultCaption;
            if (!string.IsNullOrEmpty(individualCaption))
            {
                UseIndividualCaption = true;
                IndividualCaption = individualCaption;
            }
        }

        /// <summary>A caption in three languages: the first pair is the default text, the others its translations.</summary>
        public MultiCaption(string language, string caption, string language2, string caption2, string language3, string caption3)
            : this(language, caption, null)
        {
            AddTranslation(language, caption);
            AddTranslation(language2, caption2);
            AddTranslation(language3, caption3);
        }

        public bool UseIndividualCaption { get; set; }

        public string IndividualCaption { get; set; }

        public bool UseDefaultSubCaption { get; set; }

        /// <summary>The individual caption's translations, by two-letter language code; null when there are none.</summary>
        public SortedDictionary<string, string> TranslateTable { get; set; }

        public virtual string DefaultCaption => defaultCaption;

        public virtual string DefaultSubCaption => string.Empty;

        /// <summary>Nothing of the caption was changed by the user.</summary>
        public virtual bool IsEmpty =>
            !UseIndividualCaption && string.IsNullOrEmpty(IndividualCaption) && !UseDefaultSubCaption &&
            (TranslateTable == null || TranslateTable.Count == 0);

        /// <summary>The text shown: the individual caption (in the caption's language when translated) or the default one.</summary>
        public string Caption
        {
            get
            {
                if (!UseIndividualCaption || string.IsNullOrEmpty(IndividualCaption))
                    return UseDefaultSubCaption && !string.IsNullOrEmpty(DefaultSubCaption)
                        ? DefaultCaption + " " + DefaultSubCaption
                        : DefaultCaption;
                if (language != null && TranslateTable != null && TranslateTable.TryGetValue(language, out string translated))
                    return translated;
                return IndividualCaption;
            }
            set
            {
                IndividualCaption = value;
                UseIndividualCaption = true;
            }
        }

        /// <summary>Takes the user's part of the caption from its stored form.</summary>
        public void LoadMultiCaption(StoreMultiCaption store)
        {
            if (store == null)
                return;
            UseIndividualCaption = store.UseIndividualCaption;
            IndividualCaption = store.IndividualCaption;
            UseDefaultSubCaption = store.UseDefaultSubCaption;
            TranslateTable = store.TranslateTable == null ? null : new SortedDictionary<string, string>(store.TranslateTable);
        }

        /// <summary>The caption in its stored form.</summary>
        public StoreMultiCaption CreateStore()
        {
            return new StoreMultiCaption(this);
        }

        /// <summary>
        /// The stored caption with this caption added after it as a postfix: its own caption and each of its translations
        /// followed by this caption (in the same language where this one has it).
        /// </summary>
        public StoreMultiCaption CombinePostfix(StoreMultiCaption store)
        {
            var combined = new StoreMultiCaption(store);
            combined.IndividualCaption = (store?.IndividualCaption ?? string.Empty) + Caption;
            if (combined.TranslateTable != null)
                foreach (string lang in new List<string>(combined.TranslateTable.Keys))
                    combined.TranslateTable[lang] += TranslateTable != null && TranslateTable.TryGetValue(lang, out string postfix) ? postfix : Caption;
            return combined;
        }

        private void AddTranslation(string lang, string text)
        {
            if (string.IsNullOrEmpty(lang) || text == null)
                return;
            if (TranslateTable == null)
                TranslateTable = new SortedDictionary<string, string>();
            TranslateTable[lang] = text;
        }

        public override string ToString() => Caption;
    }
}
