using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Reads and writes a stored caption (StoreMultiCaption) in a language: the user's caption in that language when
    /// there is one, else the default caption the program gives (with its sub-caption when that is switched on).
    /// </summary>
    public static class MultiCaptionExtenders
    {
        /// <summary>The caption shown in the language given.</summary>
        public static string get(this StoreMultiCaption caption, string defCaption, string locale)
        {
            return caption == null ? defCaption : caption.Get(defCaption, locale);
        }

        /// <summary>A caption kept as one plain text (a parameter's description) reads the same in every language.</summary>
        public static string get(string caption, string defCaption, string locale)
        {
            return string.IsNullOrEmpty(caption) ? defCaption : caption;
        }

        /// <summary>The caption shown in the language given; the default one carries its sub-caption when switched on.</summary>
        public static string get(this StoreMultiCaption caption, string defCaption, string defSubCaption, string locale)
        {
            if (caption == null)
                return defCaption;
            string text = caption.UseDefaultSubCaption && !string.IsNullOrEmpty(defSubCaption)
                ? defCaption + " " + defSubCaption
                : defCaption;
            return caption.Get(text, locale);
        }

        /// <summary>Makes the text given the user's caption, in the language given.</summary>
        public static void set(this StoreMultiCaption caption, string defCaption, string value, string locale)
        {
            caption.UseIndividualCaption = true;
            caption.IndividualCaption = value;
            SetTranslation(caption, locale, value);
        }

        /// <summary>Makes the text given the user's caption, in the language given.</summary>
        public static void set(this StoreMultiCaption caption, string defCaption, string defSubCaption, string value, string locale)
        {
            set(caption, defCaption, value, locale);
        }

        /// <summary>
        /// The languages of the captions handed to set(caption, defCaption, captions...), in the order the program's
        /// translatable texts give them (Russian, English, Chinese, Czech, Azerbaijani).
        /// </summary>
        private static readonly string[] captionLanguages = { "ru", "en", "zh", "cs", "az" };

        /// <summary>Sets the caption's translations from captions given in the program's language order; empty ones are skipped.</summary>
        public static void set(this StoreMultiCaption caption, string defCaption, params string[] captions)
        {
            for (int i = 0; i < captions.Length && i < captionLanguages.Length; i++)
            {
                if (!string.IsNullOrEmpty(captions[i]))
                    SetTranslation(caption, captionLanguages[i], captions[i]);
            }
        }

        /// <summary>Nothing of the caption was set by the user (as MultiCaption.IsEmpty): such a caption is stored as none.</summary>
        public static bool IsEmpty(this StoreMultiCaption caption)
        {
            return !caption.UseIndividualCaption && string.IsNullOrEmpty(caption.IndividualCaption) && !caption.UseDefaultSubCaption &&
                (caption.TranslateTable == null || caption.TranslateTable.Count == 0);
        }

        private static void SetTranslation(StoreMultiCaption caption, string language, string text)
        {
            if (string.IsNullOrEmpty(language))
                return;
            if (caption.TranslateTable == null)
                caption.TranslateTable = new SortedDictionary<string, string>();
            caption.TranslateTable[language] = text;
        }
    }
}
